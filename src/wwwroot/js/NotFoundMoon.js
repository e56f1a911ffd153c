// Moon not-found design: draws the astronaut's visor and its floating cord.
export function drawVisor() {
    const canvas = document.getElementById('visor');
    if (!canvas) return;
    const ctx = canvas.getContext('2d');
    ctx.beginPath();
    ctx.moveTo(5, 45);
    ctx.bezierCurveTo(15, 64, 45, 64, 55, 45);
    ctx.lineTo(55, 20);
    ctx.bezierCurveTo(55, 15, 50, 10, 45, 10);
    ctx.lineTo(15, 10);
    ctx.bezierCurveTo(15, 10, 5, 10, 5, 20);
    ctx.lineTo(5, 45);
    ctx.fillStyle = '#2f3640';
    ctx.strokeStyle = '#f5f6fa';
    ctx.fill();
    ctx.stroke();
}

export function animate() {
    const canvas = document.getElementById('cord');
    if (!canvas) return;
    const ctx = canvas.getContext('2d');
    let y1 = 160, y2 = 100, y3 = 100, bajando1 = false, bajando2 = false, bajando3 = true;
    const paso = () => {
        if (!document.body.contains(canvas)) return;
        ctx.clearRect(0, 0, canvas.width, canvas.height);
        ctx.beginPath();
        ctx.moveTo(130, 170);
        ctx.bezierCurveTo(250, y1, 345, y2, 400, y3);
        ctx.strokeStyle = 'white';
        ctx.lineWidth = 8;
        ctx.stroke();
        y1 += bajando1 ? -1 : 1; if (y1 > 300 || y1 < 100) bajando1 = !bajando1;
        y2 += bajando2 ? -1 : 1; if (y2 > 300 || y2 < 100) bajando2 = !bajando2;
        y3 += bajando3 ? -1 : 1; if (y3 > 300 || y3 < 100) bajando3 = !bajando3;
        requestAnimationFrame(paso);
    };
    paso();
}
